UPDATE DbVersion SET Major = 9, Minor = 1, Build = 2595;
